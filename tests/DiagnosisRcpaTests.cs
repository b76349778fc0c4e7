/*
 * Unit tests that call Cnalib's diagnosis-request judges and the RCP/CCU assignment state
 * directly. Each test builds a Cnalib of a chosen size and sets CnaValue fields by hand, with no
 * answers from a camera. The diagnosis tests fix when a CCU or BPU diagnosis request is still
 * wanted. The CCU judge allows at most three tries while unanswered and stops once an answer is
 * valid; the BPU judge stops when the BPU disconnects. The RCPA tests cover three things:
 * RcpaBackupFile keeps only panels moved off their own number, it reads back through an XML file,
 * and RCP and CCU assignment state are invalidated separately.
 */
using System.IO;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;
using Xunit;

namespace Telririx.Tests
{
    /// <summary>
    /// 診断要求の判定と RCP / CCU アサインの規則 (WPF なしで動く部分)
    /// </summary>
    public class DiagnosisRcpaTests
    {
        [Fact]
        public void CcuDiagnosisIsRequestedUntilAnsweredAtMostThreeTimes()
        {
            // Camera numbers index CnaValueArray directly, so index 1 is the first camera here and
            // also exists in the Cnalib(1) of the next test.
            Cnalib cna = new Cnalib(2);
            cna.CnaValueArray[1].Connect = true;

            // Camera 1 is connected but has no valid CCU diagnosis, so each call asks again and
            // uses up one try.
            Assert.True(cna.CcuDiagRequestJudge());
            Assert.True(cna.CcuDiagRequestJudge());
            Assert.True(cna.CcuDiagRequestJudge());
            Assert.False(cna.CcuDiagRequestJudge());   // 3 回で諦めて通常通信へ

            Cnalib answered = new Cnalib(2);
            answered.CnaValueArray[1].Connect = true;
            // A valid CCU diagnosis answer on the only connected camera makes the very first call
            // return false, so the answer itself ends the requests, not the try count.
            answered.CnaValueArray[1].CcuDiagnosisStatus = new CnaDiagnosisStatusArrayValue { m_valid = true, m_value = DiagnosisStatusValue.Repeat(DiagnosisStatus.DIAG_OK, 0x10, 5) };
            Assert.False(answered.CcuDiagRequestJudge());
        }

        [Fact]
        public void BpuDisconnectClearsTheBoardStatuses()
        {
            Cnalib cna = new Cnalib(1);
            CnaValue value = cna.CnaValueArray[1];
            // Marking the BPU connected is enough to make a BPU diagnosis request wanted.
            value.BPUConnect = true;
            Assert.True(cna.BpuDiagRequestJudge());
            value.BpuDiagnosisStatus = new CnaDiagnosisStatusArrayValue
            {
                m_valid = true,
                m_value = DiagnosisStatusValue.Repeat(DiagnosisStatus.DIAG_NG, 0x10, 5)
            };

            // The BPUConnect setter itself resets the stored BPU board statuses: after this line
            // they are invalid, with every entry DIAG_UNDEF and detail 0.
            value.BPUConnect = false;

            Assert.False(value.BpuDiagnosisStatus.m_valid);
            Assert.All(value.BpuDiagnosisStatus.m_value, s =>
            {
                Assert.Equal(DiagnosisStatus.DIAG_UNDEF, s.m_status);
                Assert.Equal(0, s.m_detail);
            });
            // With no BPU connected the judge stays false even though the status is now invalid.
            Assert.False(cna.BpuDiagRequestJudge());
        }

        [Fact]
        public void RcpAssignBackupKeepsOnlyPanelsMovedToAnotherCamera()
        {
            // パネル 1 → カメラ 1 (初期値), パネル 2 → カメラ 5, パネル 3 → カメラ 3, パネル 4 → カメラ 0
            CnaByteArrayValue assign = new CnaByteArrayValue { m_valid = true, m_value = new byte[] { 1, 5, 3, 0 } };
            // An entry is kept only when its camera differs from its 1-based panel number. Panels
            // 1 and 3 sit on cameras 1 and 3 and are dropped, leaving panel 2 → 5 and panel 4 → 0
            // in panel order.
            RcpaBackupFile backup = new RcpaBackupFile(assign);

            Assert.Equal(2, backup.m_rcpa_value.Length);
            Assert.Equal(2, backup.m_rcpa_value[0].m_panel_no);
            Assert.Equal(5, backup.m_rcpa_value[0].m_camera_no);
            Assert.Equal(4, backup.m_rcpa_value[1].m_panel_no);
            Assert.Equal(0, backup.m_rcpa_value[1].m_camera_no);

            // 無効な値、または移動のない表は何も残さない
            Assert.Null(new RcpaBackupFile(new CnaByteArrayValue { m_valid = false, m_value = new byte[] { 9 } }).m_rcpa_value);
            // SetRcpaValue returns the number of kept entries; {1, 2} puts each panel on its own
            // camera, so the count is 0.
            Assert.Equal(0, new RcpaBackupFile().SetRcpaValue(new CnaByteArrayValue { m_valid = true, m_value = new byte[] { 1, 2 } }));
        }

        [Fact]
        public void RcpAssignBackupFileReadsBackWhatWasWritten()
        {
            // A GUID in the name keeps separate runs from sharing one file.
            string path = Path.Combine(Path.GetTempPath(), "rcpa-" + System.Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // In {7, 2} only panel 1 has moved (to camera 7); panel 2 stays on camera 2, so
                // one entry is written.
                new RcpaBackupFile(new CnaByteArrayValue { m_valid = true, m_value = new byte[] { 7, 2 } }).Serialize(path);
                RcpaBackupFile read = RcpaBackupFile.Deserialize(path);

                // Serialize writes the version string, and Deserialize reads it back as "1.0".
                Assert.Equal("1.0", read.m_version);
                Assert.Single(read.m_rcpa_value);
                Assert.Equal(1, read.m_rcpa_value[0].m_panel_no);
                Assert.Equal(7, read.m_rcpa_value[0].m_camera_no);
            }
            finally
            {
                File.Delete(path);
            }
            // Once the file is gone, Deserialize surfaces the missing file as
            // FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => RcpaBackupFile.Deserialize(path));
        }

        [Fact]
        public void RcpAndCcuAssignTablesAreInvalidatedApart()
        {
            Cnalib cna = new Cnalib(2);
            // Valid(true) returns a value that is stored back into the property, which is why
            // every enable table is assigned this way.
            cna.RcpaEnableCamera = cna.RcpaEnableCamera.Valid(true);
            cna.RcpaEnablePanel = cna.RcpaEnablePanel.Valid(true);
            cna.RcpaAssign = new CnaByteArrayValue { m_valid = true, m_value = new byte[] { 2, 1 } };
            cna.CcuaEnableCcu = cna.CcuaEnableCcu.Valid(true);
            cna.CcuaAssign = new CnaByteArrayValue { m_valid = true, m_value = new byte[] { 1, 2 } };

            // The RCP invalidation clears the RCP assignment and the panel enables but leaves the
            // CCU table and CCU enables valid.
            cna.InvalidateRcpaValues();
            Assert.False(cna.RcpaAssign.m_valid);
            Assert.False(cna.RcpaEnablePanel.m_valid);
            Assert.True(cna.CcuaAssign.m_valid);
            Assert.True(cna.CcuaEnableCcu.m_valid);

            // The camera enables are made valid again so the next step can show that the CCU
            // invalidation clears them too.
            cna.RcpaEnableCamera = cna.RcpaEnableCamera.Valid(true);
            cna.InvalidateCcuaValues();
            Assert.False(cna.CcuaAssign.m_valid);
            Assert.False(cna.CcuaEnableCcu.m_valid);
            Assert.False(cna.RcpaEnableCamera.m_valid);   // カメラ側の有効表は RCP / CCU 共通
        }
    }
}
