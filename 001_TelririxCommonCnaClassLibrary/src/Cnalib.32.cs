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
            // never replaced, so nama stays empty, the check below fails and the entry is marked
            // invalid. In that case the -1 is never stored anywhere.
            int resulta = -1;
            string nama = string.Empty;
            // This local is never reassigned, so an entry made valid by this method always carries
            // MF_PL_UNKNOWN as its permission, whatever permission it held before. The same holds
            // for every permission local in the later blocks.
            MultiFormatPermissionLevel permissiona = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // The status number must be read before the name, because GetBpuColorSpaceStatusName
            // takes that number as its second argument, together with the same status type.
            if (new_ver) {
                // The camera transmit status feeds entry 1. Every later block is shifted by one,
                // so output N feeds entry N+1.
                resulta = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT);
                nama = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT, resulta);
            }
            // Validity rests on the name alone: null or empty means invalid, and any other string
            // means valid. The number is stored exactly as returned and is not range-checked. For
            // example, a status of 7 with a non-empty name is stored as 7 and marked valid, while
            // any number paired with an empty name leaves the entry on the invalid path.
            if (!string.IsNullOrEmpty(nama))
            {
                // The entry is read into a local, its fields are changed on that local, and the
                // local is then assigned back. The assignment at the end of this branch is what
                // puts the changed entry into the record, so it must stay after the field writes.
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace1CurrentFormat;
                formatValue.m_value.m_num = resulta;
                formatValue.m_value.m_name = nama;
                formatValue.m_value.m_permission = permissiona;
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
            int resultb = -1;
            string namb = string.Empty;
            MultiFormatPermissionLevel permissionb = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultb = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT1_STATUS);
                namb = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT1_STATUS, resultb);
            }
            // Each block judges only its own name. If the transmit name came back empty but this
            // one did not, entry 1 ends on the invalid path and entry 2 ends valid.
            if( !string.IsNullOrEmpty(namb) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace2CurrentFormat;
                formatValue.m_value.m_num = resultb;
                formatValue.m_value.m_name = namb;
                formatValue.m_value.m_permission = permissionb;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace2CurrentFormat = formatValue;
            }
            else {
                // Reaching the invalid path does not stop the method. The next block still queries
                // output 2 whatever happened here.
                CnaValueArray[cam_no].BpuMfColorSpace2CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace2CurrentFormat.Valid(false);
            }
            // Output 2 is read here and written to BpuMfColorSpace3CurrentFormat.
            int resultc = -1;
            string namc = string.Empty;
            MultiFormatPermissionLevel permissionc = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultc = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT2_STATUS);
                // The name request reuses the status type from the line above and the number just
                // returned, so the two values stored together always come from the same status
                // type.
                namc = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT2_STATUS, resultc);
            }
            if (!string.IsNullOrEmpty(namc))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace3CurrentFormat;
                formatValue.m_value.m_num = resultc;
                formatValue.m_value.m_name = namc;
                formatValue.m_value.m_permission = permissionc;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace3CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace3CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace3CurrentFormat.Valid(false);
            }
            // Output 3 lands in BpuMfColorSpace4CurrentFormat, one above its own number.
            int resultd = -1;
            string namd = string.Empty;
            MultiFormatPermissionLevel permissiond = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultd = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT3_STATUS);
                namd = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT3_STATUS, resultd);
			}
            // Only namd decides this branch. resultd is stored as returned when namd is non-empty,
            // and is discarded otherwise.
            if( !string.IsNullOrEmpty(namd)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace4CurrentFormat;
                formatValue.m_value.m_num = resultd;
                formatValue.m_value.m_name = namd;
                formatValue.m_value.m_permission = permissiond;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace4CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace4CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace4CurrentFormat.Valid(false);
            }
            // Output 4's name is held in the local name. Keep it paired with resulte and
            // BpuMfColorSpace5CurrentFormat when editing, because each block's locals are used
            // only inside that block.
            int resulte = -1;
            string name = string.Empty;
            MultiFormatPermissionLevel permissione = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resulte = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT4_STATUS);
                name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT4_STATUS, resulte);
			}
            if (!string.IsNullOrEmpty(name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace5CurrentFormat;
                formatValue.m_value.m_num = resulte;
                formatValue.m_value.m_name = name;
                formatValue.m_value.m_permission = permissione;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace5CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace5CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace5CurrentFormat.Valid(false);
            }
            // Output 5 is written to BpuMfColorSpace6CurrentFormat.
            int resultf = -1;
            string namf = string.Empty;
            MultiFormatPermissionLevel permissionf = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultf = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT5_STATUS);
                namf = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT5_STATUS, resultf);
			}
            if (!string.IsNullOrEmpty(namf))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace6CurrentFormat;
                formatValue.m_value.m_num = resultf;
                formatValue.m_value.m_name = namf;
                formatValue.m_value.m_permission = permissionf;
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
            int resultg = -1;
            string namg = string.Empty;
            MultiFormatPermissionLevel permissiong = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultg = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT6_STATUS);
                namg = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT6_STATUS, resultg);
			}
            if (!string.IsNullOrEmpty(namg))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace7CurrentFormat;
                formatValue.m_value.m_num = resultg;
                formatValue.m_value.m_name = namg;
                formatValue.m_value.m_permission = permissiong;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace7CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace7CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace7CurrentFormat.Valid(false);
            }
            // Output 7 is written to BpuMfColorSpace8CurrentFormat.
            int resulth = -1;
            string namh = string.Empty;
            MultiFormatPermissionLevel permissionh = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resulth = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT7_STATUS);
                namh = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT7_STATUS, resulth);
			}
            if (!string.IsNullOrEmpty(namh))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace8CurrentFormat;
                formatValue.m_value.m_num = resulth;
                formatValue.m_value.m_name = namh;
                formatValue.m_value.m_permission = permissionh;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace8CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace8CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace8CurrentFormat.Valid(false);
            }
            // Output 8 is written to BpuMfColorSpace9CurrentFormat.
            int resulti = -1;
            string nami = string.Empty;
            MultiFormatPermissionLevel permissioni = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resulti = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT8_STATUS);
                nami = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT8_STATUS, resulti);
			}
            if (!string.IsNullOrEmpty(nami))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace9CurrentFormat;
                formatValue.m_value.m_num = resulti;
                formatValue.m_value.m_name = nami;
                formatValue.m_value.m_permission = permissioni;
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
            int resultj = -1;
            string namj = string.Empty;
            MultiFormatPermissionLevel permissionj = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultj = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT9_STATUS);
                namj = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT9_STATUS, resultj);
            }
            if( !string.IsNullOrEmpty(namj)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace10CurrentFormat;
                formatValue.m_value.m_num = resultj;
                formatValue.m_value.m_name = namj;
                formatValue.m_value.m_permission = permissionj;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace10CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace10CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace10CurrentFormat.Valid(false);
            }
            // Output 10 is read here and goes to entry 11 through the same copy, change and
            // assign-back steps.
            int resultk = -1;
            string namk = string.Empty;
            MultiFormatPermissionLevel permissionk = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultk = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT10_STATUS);
                namk = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT10_STATUS, resultk);
			}
            if( !string.IsNullOrEmpty(namk) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace11CurrentFormat;
                formatValue.m_value.m_num = resultk;
                formatValue.m_value.m_name = namk;
                formatValue.m_value.m_permission = permissionk;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace11CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace11CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace11CurrentFormat.Valid(false);
            }
            // Output 11 is written to BpuMfColorSpace12CurrentFormat.
            int resultl = -1;
            string naml = string.Empty;
            MultiFormatPermissionLevel permissionl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultl = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT11_STATUS);
                naml = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT11_STATUS, resultl);
            }
            if( !string.IsNullOrEmpty(naml) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace12CurrentFormat;
                formatValue.m_value.m_num = resultl;
                formatValue.m_value.m_name = naml;
                formatValue.m_value.m_permission = permissionl;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace12CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace12CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace12CurrentFormat.Valid(false);
            }
            // Output 12 is written to BpuMfColorSpace13CurrentFormat.
            int resultm = -1;
            string namm = string.Empty;
            MultiFormatPermissionLevel permissionm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultm = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT12_STATUS);
                namm = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT12_STATUS, resultm);
            }
            if( !string.IsNullOrEmpty(namm)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace13CurrentFormat;
                formatValue.m_value.m_num = resultm;
                formatValue.m_value.m_name = namm;
                formatValue.m_value.m_permission = permissionm;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace13CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace13CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace13CurrentFormat.Valid(false);
            }
            // Output 13 is written to BpuMfColorSpace14CurrentFormat.
            int resultn = -1;
            string namn = string.Empty;
            MultiFormatPermissionLevel permissionn = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultn = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT13_STATUS);
                namn = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT13_STATUS, resultn);
            }
            if( !string.IsNullOrEmpty(namn)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace14CurrentFormat;
                formatValue.m_value.m_num = resultn;
                formatValue.m_value.m_name = namn;
                formatValue.m_value.m_permission = permissionn;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace14CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace14CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace14CurrentFormat.Valid(false);
            }
            // Output 14 is written to BpuMfColorSpace15CurrentFormat.
            int resulto = -1;
            string namo = string.Empty;
            MultiFormatPermissionLevel permissiono = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resulto = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT14_STATUS);
                namo = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT14_STATUS, resulto);
			}
            if( !string.IsNullOrEmpty(namo) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace15CurrentFormat;
                formatValue.m_value.m_num = resulto;
                formatValue.m_value.m_name = namo;
                formatValue.m_value.m_permission = permissiono;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace15CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace15CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace15CurrentFormat.Valid(false);
            }
            // Output 15 is written to BpuMfColorSpace16CurrentFormat.
            int resultp = -1;
            string namp = string.Empty;
            MultiFormatPermissionLevel permissionp = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultp = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT15_STATUS);
                namp = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT15_STATUS, resultp);
            }
            if( !string.IsNullOrEmpty(namp) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace16CurrentFormat;
                formatValue.m_value.m_num = resultp;
                formatValue.m_value.m_name = namp;
                formatValue.m_value.m_permission = permissionp;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace16CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace16CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace16CurrentFormat.Valid(false);
            }
            // Output 16 is written to BpuMfColorSpace17CurrentFormat, about halfway through the
            // thirty-three entries.
            int resultq = -1;
            string namq = string.Empty;
            MultiFormatPermissionLevel permissionq = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultq = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT16_STATUS);
                namq = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT16_STATUS, resultq);
            }
            if (!string.IsNullOrEmpty(namq))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace17CurrentFormat;
                formatValue.m_value.m_num = resultq;
                formatValue.m_value.m_name = namq;
                formatValue.m_value.m_permission = permissionq;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace17CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace17CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace17CurrentFormat.Valid(false);
            }
            // Output 17 is written to BpuMfColorSpace18CurrentFormat.
            int resultr = -1;
            string namr = string.Empty;
            MultiFormatPermissionLevel permissionr = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultr = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT17_STATUS);
                namr = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT17_STATUS, resultr);
            }
            if (!string.IsNullOrEmpty(namr))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace18CurrentFormat;
                formatValue.m_value.m_num = resultr;
                formatValue.m_value.m_name = namr;
                formatValue.m_value.m_permission = permissionr;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace18CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace18CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace18CurrentFormat.Valid(false);
            }
            // Output 18 is written to BpuMfColorSpace19CurrentFormat. Here results and permissions
            // are plain locals of this block.
            int results = -1;
            string nams = string.Empty;
            MultiFormatPermissionLevel permissions = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                results = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT18_STATUS);
                nams = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT18_STATUS, results);
            }
            if (!string.IsNullOrEmpty(nams))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace19CurrentFormat;
                formatValue.m_value.m_num = results;
                formatValue.m_value.m_name = nams;
                formatValue.m_value.m_permission = permissions;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace19CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace19CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace19CurrentFormat.Valid(false);
            }
            // Output 19 is written to BpuMfColorSpace20CurrentFormat.
            int resultt = -1;
            string namt = string.Empty;
            MultiFormatPermissionLevel permissiont = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultt = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT19_STATUS);
                namt = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT19_STATUS, resultt);
            }
            if (!string.IsNullOrEmpty(namt))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace20CurrentFormat;
                formatValue.m_value.m_num = resultt;
                formatValue.m_value.m_name = namt;
                formatValue.m_value.m_permission = permissiont;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace20CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace20CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace20CurrentFormat.Valid(false);
            }
            // Output 20 is written to BpuMfColorSpace21CurrentFormat.
            int resultu = -1;
            string namu = string.Empty;
            MultiFormatPermissionLevel permissionu = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultu = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT20_STATUS);
                namu = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT20_STATUS, resultu);
            }
            if (!string.IsNullOrEmpty(namu))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace21CurrentFormat;
                formatValue.m_value.m_num = resultu;
                formatValue.m_value.m_name = namu;
                formatValue.m_value.m_permission = permissionu;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace21CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace21CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace21CurrentFormat.Valid(false);
            }
            // Output 21 is written to BpuMfColorSpace22CurrentFormat.
            int resultv = -1;
            string namv = string.Empty;
            MultiFormatPermissionLevel permissionv = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultv = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT21_STATUS);
                namv = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT21_STATUS, resultv);
            }
            if( !string.IsNullOrEmpty(namv) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace22CurrentFormat;
                formatValue.m_value.m_num = resultv;
                formatValue.m_value.m_name = namv;
                formatValue.m_value.m_permission = permissionv;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace22CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace22CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace22CurrentFormat.Valid(false);
            }
            // Output 22 is written to BpuMfColorSpace23CurrentFormat.
            int resultw = -1;
            string namw = string.Empty;
            MultiFormatPermissionLevel permissionw = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultw = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT22_STATUS);
                namw = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT22_STATUS, resultw);
            }
            if (!string.IsNullOrEmpty(namw))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace23CurrentFormat;
                formatValue.m_value.m_num = resultw;
                formatValue.m_value.m_name = namw;
                formatValue.m_value.m_permission = permissionw;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace23CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace23CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace23CurrentFormat.Valid(false);
            }
            // Output 23 is written to BpuMfColorSpace24CurrentFormat.
            int resultx = -1;
            string namx = string.Empty;
            MultiFormatPermissionLevel permissionx = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultx = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT23_STATUS);
                namx = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT23_STATUS, resultx);
            }
            if (!string.IsNullOrEmpty(namx))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace24CurrentFormat;
                formatValue.m_value.m_num = resultx;
                formatValue.m_value.m_name = namx;
                formatValue.m_value.m_permission = permissionx;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace24CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace24CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace24CurrentFormat.Valid(false);
            }
            // The name local for output 24 is naay. The check and the write below both use it, and
            // the entry written is BpuMfColorSpace25CurrentFormat.
            int resulty = -1;
            string naay = string.Empty;
            MultiFormatPermissionLevel permissiony = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resulty = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT24_STATUS);
                naay = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT24_STATUS, resulty);
            }
            if( !string.IsNullOrEmpty(naay) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace25CurrentFormat;
                formatValue.m_value.m_num = resulty;
                formatValue.m_value.m_name = naay;
                formatValue.m_value.m_permission = permissiony;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace25CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace25CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace25CurrentFormat.Valid(false);
            }
            // Output 25 is written to BpuMfColorSpace26CurrentFormat.
            int resultz = -1;
            string namz = string.Empty;
            MultiFormatPermissionLevel permissionz = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultz = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT25_STATUS);
                namz = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT25_STATUS, resultz);
            }
           if( !string.IsNullOrEmpty(namz) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace26CurrentFormat;
                formatValue.m_value.m_num = resultz;
                formatValue.m_value.m_name = namz;
                formatValue.m_value.m_permission = permissionz;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace26CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace26CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace26CurrentFormat.Valid(false);
            }
            // A run of locals with a 2 suffix begins here. They are new locals, separate from
            // resulta and nama in the transmit block, and output 26 goes to entry 27.
            int resulta2 = -1;
            string nama2 = string.Empty;
            MultiFormatPermissionLevel permissiona2 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resulta2 = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT26_STATUS);
                nama2 = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT26_STATUS, resulta2);
            }
            if( !string.IsNullOrEmpty(nama2) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace27CurrentFormat;
                formatValue.m_value.m_num = resulta2;
                formatValue.m_value.m_name = nama2;
                formatValue.m_value.m_permission = permissiona2;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace27CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace27CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace27CurrentFormat.Valid(false);
            }
            // Output 27 is written to BpuMfColorSpace28CurrentFormat.
            int resultb2 = -1;
            string namb2 = string.Empty;
            MultiFormatPermissionLevel permissionb2 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultb2 = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT27_STATUS);
                namb2 = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT27_STATUS, resultb2);
            }
            if( !string.IsNullOrEmpty(namb2) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace28CurrentFormat;
                formatValue.m_value.m_num = resultb2;
                formatValue.m_value.m_name = namb2;
                formatValue.m_value.m_permission = permissionb2;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace28CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace28CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace28CurrentFormat.Valid(false);
            }
            // Output 28 is written to BpuMfColorSpace29CurrentFormat.
            int resultc2 = -1;
            string namc2 = string.Empty;
            MultiFormatPermissionLevel permissionc2 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultc2 = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT28_STATUS);
                namc2 = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT28_STATUS, resultc2);
            }
            if( !string.IsNullOrEmpty(namc2)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace29CurrentFormat;
                formatValue.m_value.m_num = resultc2;
                formatValue.m_value.m_name = namc2;
                formatValue.m_value.m_permission = permissionc2;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace29CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace29CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace29CurrentFormat.Valid(false);
            }
            // Output 29 is written to BpuMfColorSpace30CurrentFormat.
            int resultd2 = -1;
            string namd2 = string.Empty;
            MultiFormatPermissionLevel permissiond2 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultd2 = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT29_STATUS);
                namd2 = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT29_STATUS, resultd2);
            }
            if( !string.IsNullOrEmpty(namd2) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace30CurrentFormat;
                formatValue.m_value.m_num = resultd2;
                formatValue.m_value.m_name = namd2;
                formatValue.m_value.m_permission = permissiond2;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace30CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace30CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace30CurrentFormat.Valid(false);
            }
            // Output 30 is written to BpuMfColorSpace31CurrentFormat, and this block's name is
            // held in name2.
            int resulte2 = -1;
            string name2 = string.Empty;
            MultiFormatPermissionLevel permissione2 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resulte2 = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT30_STATUS);
                name2 = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT30_STATUS, resulte2);
            }
            if( !string.IsNullOrEmpty(name2) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace31CurrentFormat;
                formatValue.m_value.m_num = resulte2;
                formatValue.m_value.m_name = name2;
                formatValue.m_value.m_permission = permissione2;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace31CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace31CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace31CurrentFormat.Valid(false);
            }
            // Output 31 is written to BpuMfColorSpace32CurrentFormat.
            int resultf2 = -1;
            string namf2 = string.Empty;
            MultiFormatPermissionLevel permissionf2 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultf2 = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT31_STATUS);
                namf2 = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT31_STATUS, resultf2);
            }
            if( !string.IsNullOrEmpty(namf2)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace32CurrentFormat;
                formatValue.m_value.m_num = resultf2;
                formatValue.m_value.m_name = namf2;
                formatValue.m_value.m_permission = permissionf2;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace32CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace32CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace32CurrentFormat.Valid(false);
            }
            // This is the last block: output 32 goes to BpuMfColorSpace33CurrentFormat, the
            // highest entry this method writes.
            int resultg2 = -1;
            string namg2 = string.Empty;
            MultiFormatPermissionLevel permissiong2 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                resultg2 = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT32_STATUS);
                namg2 = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT32_STATUS, resultg2);
            }
            // As in every block, a name from the final call alone decides whether entry 33 is
            // rewritten with the new number, name and MF_PL_UNKNOWN permission.
            if (!string.IsNullOrEmpty(namg2))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace33CurrentFormat;
                formatValue.m_value.m_num = resultg2;
                formatValue.m_value.m_name = namg2;
                formatValue.m_value.m_permission = permissiong2;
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
