/*
 * Integration tests for the system-management screens: assignment tables, diagnosis boards and
 * cable statuses, BPU detection, optical levels, camera numbers, bars characters, multi-format,
 * colour space and return settings. Each test starts a Cnalib through CnalibTests.StartCna(2),
 * selects cameras with SendCamselCom, and sends the same requests a screen would. It then reads
 * the answers back from CnaValueArray right after the calls return. Some answers are shaped by the
 * environment variables CNALIB_DIAGNOSIS, CNALIB_BPU and CNALIB_LEVELS, which are set before
 * StartCna and cleared in a finally block so later tests get the default answers. Several tests
 * write requests into one command buffer and send them together with a single SendCom.
 */
using System;
using Telririx.Common.CnaClassLibrary;
using Xunit;

namespace Telririx.Tests
{
    /// <summary>
    /// システム管理の各タブ (アサイン、診断、コンフィグのバーキャラクタ・マルチフォーマット) がスタンドインの応答で埋まること
    /// </summary>
    public class SystemManageTests
    {
        [Fact]
        public void AssignmentTablesFillAndPanelMovesToAnotherCamera()
        {
            // StartCna(2) gives a Cnalib with two cameras, used by every test in this class.
            Cnalib cna = CnalibTests.StartCna(2);
            // 応答の前でも表はパネル数・カメラ数の大きさ (クリックの判定が参照する)
            Assert.False(cna.RcpaAssign.m_valid);
            // Index 1 is already readable before any answer: it reads 0 in the RCP table and false
            // in the CCU enables.
            Assert.Equal(0, cna.RcpaAssign.m_value[1]);
            Assert.False(cna.CcuaEnableCcu.m_value[1]);

            cna.SendCamselCom(1);
            cna.SendCamselCom(2);
            // Panel 1 is put on camera 1, so RcpaAssign[0] reads 1 after the lists arrive; panel 2
            // reads 2 with no change request.
            cna.SendPanelAssignChangeCom(1, 1);
            cna.SendSyscamListRequestCom();
            cna.SendPanelListRequestCom();
            cna.SendCcuListRequestCom();
            // The three list requests are answered before the calls return, so all received flags
            // are already set.
            Assert.True(cna.SysaCameraAllListRecved && cna.SysaPanelAllListRecved && cna.SysaCcuAllListRecved);
            Assert.Equal(new bool[] { true, true }, cna.RcpaEnableCamera.m_value);
            Assert.Equal(1, cna.RcpaAssign.m_value[0]);
            Assert.Equal(2, cna.RcpaAssign.m_value[1]);
            Assert.True(cna.CcuaAssign.m_valid && cna.CcuaEnableCcu.m_value[1]);

            // パネル 1 をカメラ 2 へ、続いて解除 (RCPA 表のクリックが送るもの)
            cna.SendPanelAssignChangeCom(1, 2);
            Assert.Equal(2, cna.RcpaAssign.m_value[0]);
            // Camera 0 takes the panel off every camera.
            cna.SendPanelAssignChangeCom(1, 0);
            Assert.Equal(0, cna.RcpaAssign.m_value[0]);

            // CCU 2 へカメラ 1: 元の CCU 1 を解除してから割り当てる
            cna.SendCcuAssignChangeCom(2, 0);
            cna.SendCcuAssignChangeCom(1, 0);
            cna.SendCcuAssignChangeCom(2, 1);
            // The table is indexed by CCU: {0, 1} means CCU 1 is free and CCU 2 holds camera 1.
            Assert.Equal(new byte[] { 0, 1 }, cna.CcuaAssign.m_value);
        }

        [Fact]
        public void DiagnosisAnswerFillsTheBoardsAndTheWarningBoard()
        {
            // Set before StartCna, this makes camera 2's CCU answer report a warning for board
            // entry 5; camera 1 keeps all-OK answers.
            Environment.SetEnvironmentVariable("CNALIB_DIAGNOSIS", "2:ccu:5:warning");
            try
            {
                Cnalib cna = CnalibTests.StartCna(2);
                cna.SendCamselCom(1);
                cna.SendCamselCom(2);
                // 診断画面の走査 (MCS): 診断・モデル名の要求はカメラを指定せず (bUse0xFF = false)、全カメラが応答する
                cna.SendModelNameReqCom(false, null, true);
                cna.SendCcuDiagnosisPlusReqCom(false, null, true);
                cna.SendChuDiagnosisPlusReqCom(false, null, true);
                // The software-version request takes true, camera 0 and no buffer, and camera 2's
                // version then reads "0.00".
                cna.SendSystemSoftVerReqCom(true, 0, null);

                CnaValue one = cna.CnaValueArray[1];
                CnaValue two = cna.CnaValueArray[2];
                Assert.Equal(DiagnosisStatus.DIAG_OK, one.CcuDiagnosisStatus.m_value[0].m_status);
                Assert.True(one.CcuName.m_valid && one.ChuCableDiagnosisStatus.m_valid);
                // Camera 2's entry 0 and entry 5 both read DIAG_WARNING while entry 6 stays OK, so
                // only the named board and entry 0 change.
                Assert.Equal(DiagnosisStatus.DIAG_WARNING, two.CcuDiagnosisStatus.m_value[0].m_status);
                Assert.Equal(DiagnosisStatus.DIAG_WARNING, two.CcuDiagnosisStatus.m_value[5].m_status);
                Assert.Equal(DiagnosisStatus.DIAG_OK, two.CcuDiagnosisStatus.m_value[6].m_status);
                Assert.True(two.ChuDiagnosisStatus.m_valid && two.ChuCableDiagnosisStatus.m_valid);
                Assert.Equal("0.00", two.CcuSystemSoftVersion.m_value);
                Assert.False(cna.CcuDiagRequestJudge());   // 全カメラが応答した
            }
            finally
            {
                Environment.SetEnvironmentVariable("CNALIB_DIAGNOSIS", null);
            }
        }

        [Fact]
        public void CableStatusesComeFromTheDiagnosisBoardsTheyStandFor()
        {
            // カメラ 2 の CHU Fiber 基板の光 Rx レベル (詳細 0x10)、カメラ 1 の CCU SDI 基板の SDI (詳細 0x08)
            Environment.SetEnvironmentVariable("CNALIB_DIAGNOSIS", "2:chu:72:ng:0x10,1:ccu:12:ng:0x08");
            try
            {
                Cnalib cna = CnalibTests.StartCna(2);
                cna.SendCamselCom(1);
                cna.SendCamselCom(2);
                // Both diagnosis requests fill camera 1 and camera 2 even though camera 2 was
                // selected last.
                cna.SendCcuDiagnosisPlusReqCom(true, null);
                cna.SendChuDiagnosisPlusReqCom(true, null);

                CnaValue one = cna.CnaValueArray[1];
                CnaValue two = cna.CnaValueArray[2];
                // Camera 2's CHU board 72 NG with detail 0x10 appears as the CHU camera-level
                // cable status.
                Assert.Equal(DiagnosisStatus.DIAG_NG, two.ChuCableLedStatusCamLevel.m_value);
                // Camera 1's CCU board 12 NG with detail 0x08 appears as the CCU SDI cable status.
                Assert.Equal(DiagnosisStatus.DIAG_NG, one.CcuCableLedStatusSdi.m_value);
                Assert.True(one.CcuCableLedStatusRx.m_valid && two.CcuFiberReflectionStatus.m_valid);
                Assert.Equal(DiagnosisStatus.DIAG_OK, one.CcuCableLedStatusRx.m_value);   // 同じ基板の別の詳細ビット
                // Both cameras' CHU answers have arrived, so no further CHU request is wanted.
                Assert.False(cna.ChuDiagRequestJudge());
            }
            finally
            {
                Environment.SetEnvironmentVariable("CNALIB_DIAGNOSIS", null);
            }
        }

        [Fact]
        public void ASeparatedCameraHasItsBpuAskedAndAnswered()
        {
            // CNALIB_BPU=2 makes camera 2 answer as having a BPU.
            Environment.SetEnvironmentVariable("CNALIB_BPU", "2");
            try
            {
                Cnalib cna = CnalibTests.StartCna(2);
                cna.SendCamselCom(1);
                cna.SendCamselCom(2);
                // Before the scan no camera is known to have a BPU, so no BPU request is wanted
                // yet.
                Assert.False(cna.BpuDiagRequestJudge());
                // 光レベル画面の走査が要求するカメラ切離し形式で BPU のあるカメラが分かる
                int index = 0;
                // A one-item list finishes in a single CameraScan call.
                Assert.True(cna.CameraScan(ref index, new CommandId[] { CommandId.CMDID_SEPARATECAMERAFORMREQ }, null, true));
                Assert.True(cna.CnaValueArray[2].BPUConnect);
                Assert.False(cna.CnaValueArray[1].BPUConnect);

                // Only camera 2 answers the BPU diagnosis and model name; camera 1 keeps its BPU
                // values invalid.
                Assert.True(cna.BpuDiagRequestJudge());
                cna.SendBpuDiagnosisReqCom(true);
                cna.SendModelNameReqCom(true, null);
                Assert.True(cna.CnaValueArray[2].BpuDiagReflectionCamStatus.m_valid && cna.CnaValueArray[2].BpuName.m_valid);
                Assert.False(cna.CnaValueArray[1].BpuDiagnosisStatus.m_valid || cna.CnaValueArray[1].BpuName.m_valid);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CNALIB_BPU", null);
            }
        }

        [Fact]
        public void ABpuTakenAwayLeavesNoModelName()
        {
            Environment.SetEnvironmentVariable("CNALIB_BPU", "2");
            try
            {
                Cnalib cna = CnalibTests.StartCna(2);
                cna.SendCamselCom(2);
                int index = 0;
                cna.CameraScan(ref index, new CommandId[] { CommandId.CMDID_SEPARATECAMERAFORMREQ }, null, true);
                cna.SendModelNameReqCom(true, null);
                Assert.True(cna.CnaValueArray[2].BpuName.m_valid);
                // BPU を外すと光レベル画面の走査で切離しが分かり、BPU の名称も無効になる
                Environment.SetEnvironmentVariable("CNALIB_BPU", null);
                index = 0;
                cna.CameraScan(ref index, new CommandId[] { CommandId.CMDID_SEPARATECAMERAFORMREQ }, null, true);
                Assert.False(cna.CnaValueArray[2].BPUConnect);
                cna.SendModelNameReqCom(true, null);
                // The model-name request after the disconnect leaves BpuName invalid instead of
                // keeping the earlier name.
                Assert.False(cna.CnaValueArray[2].BpuName.m_valid);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CNALIB_BPU", null);
            }
        }

        [Fact]
        public void OpticalLevelScanShowsEachCamerasLevels()
        {
            // Levels per camera and item: CHU optical -120 for camera 1 and -85 for camera 2, CCU
            // reflection -30 for camera 2 only.
            Environment.SetEnvironmentVariable("CNALIB_LEVELS", "1:chu:optical:-120,2:chu:optical:-85,2:ccu:reflection:-30");
            try
            {
                Cnalib cna = CnalibTests.StartCna(2);
                cna.SendCamselCom(1);
                cna.SendCamselCom(2);
                // 光量調整画面の走査 (全カメラへ、項目ごとに 1 回)
                int index = 0;
                CommandId[] targets = { CommandId.CMDID_CHUOPTICALLEVELREQ, CommandId.CMDID_CCUREFLECTIONLEVEL };
                // Each call asks one item of the list for all cameras; the loop ends when
                // CameraScan reports the list done.
                while (!cna.CameraScan(ref index, targets, null, true))
                {
                }
                Assert.Equal(-120, cna.CnaValueArray[1].ChuOpticalLevel.m_value);
                Assert.Equal(-85, cna.CnaValueArray[2].ChuOpticalLevel.m_value);
                Assert.Equal(-30, cna.CnaValueArray[2].CcuReflectionLevel.m_value);
                // Camera 1 has no reflection entry in the variable, yet its reflection level comes
                // back valid with the value 0.
                Assert.True(cna.CnaValueArray[1].CcuReflectionLevel.m_valid);
                Assert.Equal(0, cna.CnaValueArray[1].CcuReflectionLevel.m_value);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CNALIB_LEVELS", null);
            }
        }

        [Fact]
        public void CameraNumbersOfCcuAndChuAnswer()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            cna.SendCamselCom(2);
            // Only camera 2 was selected here: it answers its own number 2 from both CCU and CHU,
            // while camera 1 stays invalid.
            cna.SendCcuCameraNumberReqCom(false, null, true);
            cna.SendChuCameraNumberReqCom(false, null, true);
            Assert.True(cna.CnaValueArray[2].CcuCameraNo.m_valid);
            Assert.Equal(2, cna.CnaValueArray[2].CcuCameraNo.m_value);
            Assert.Equal(2, cna.CnaValueArray[2].ChuCameraNo.m_value);
            Assert.False(cna.CnaValueArray[1].CcuCameraNo.m_valid);
        }

        [Fact]
        public void BarsCharacterRowsAreSentAndReadBack()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            cna.SendCamselCom(2);
            CnaValue cv = cna.CnaValueArray[2];
            // The size query fills BarsCharacterMax, whose m_row reads 20.
            cna.SendBarsCharacterSizeReqCom(false, null);
            Assert.True(cv.BarsCharacterMax.m_valid);
            Assert.Equal(20, cv.BarsCharacterMax.m_row);

            // Only two rows are written; row 3 is left unwritten.
            Assert.True(cna.SendBarsCharacters(new string[] { "CAMERA 2", "STUDIO B" }));

            // 切断で消えた行を、コンフィグの走査の要求 (行ごと、バッファで) で CCU から読み直す
            cv.Connect = false;
            // Each request with the buffer and a final true is placed into com instead of going
            // out, and SendCom below sends all three rows at once.
            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            for (byte row = 1; row <= 3; row++)
            {
                Assert.True(cna.SendBarsCharacterReqCom(false, row, com, true));
            }
            Assert.True(cna.SendCom(com));
            Assert.Equal("CAMERA 2", cv.BarsCharacter[0].m_value);
            Assert.Equal("STUDIO B", cv.BarsCharacter[1].m_value);
            // Row 3, never written, comes back valid and empty.
            Assert.True(cv.BarsCharacter[2].m_valid);
            Assert.Equal(string.Empty, cv.BarsCharacter[2].m_value);
        }

        [Fact]
        public void CcuFormatSelectionShowsBackOnItsOwnCamera()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            cna.SendCamselCom(1);
            CnaValue cv = cna.CnaValueArray[1];
            // The version query also fills the system enable list, which must hold more than two
            // entries because indices 2 and 3 are used below.
            cna.SendCcuMfVersionReqCom(false, null, true);
            Assert.Equal(MultiFormatVersionType.MFN_NEW_VER, cv.MfVersion.m_value);
            Assert.True(cv.MfSystemEnableFormat.m_value.Length > 2);

            // SYSTEM 行の選択 (MFitem_ChangeStep の index 0)
            cna.SelectMfItemFormat(MultiFormatStatusType.MF_SYSTEM_STATUS, 2, null);
            Assert.True(cv.MfSystemCurrentFormat.m_valid);
            Assert.Equal(2, cv.MfSystemCurrentFormat.m_value.m_num);
            Assert.Equal(cv.MfSystemEnableFormat.m_value[2].m_name, cv.MfSystemCurrentFormat.m_value.m_name);

            // カメラ 2 の選択はカメラ 1 の選択を変えない
            cna.SendCamselCom(2);
            cna.SelectMfItemFormat(MultiFormatStatusType.MF_SYSTEM_STATUS, 3, null);
            Assert.Equal(3, cna.CnaValueArray[2].MfSystemCurrentFormat.m_value.m_num);
            cna.SendCamselCom(1);
            cna.SendCcuMfVersionReqCom(false, null, true);
            // Re-reading camera 1 after camera 2 chose 3 still gives 2, so each camera keeps its
            // own selection.
            Assert.Equal(2, cv.MfSystemCurrentFormat.m_value.m_num);
        }

        [Fact]
        public void CcuColorSpaceSelectionShowsBack()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            cna.SendCamselCom(2);
            CnaValue cv = cna.CnaValueArray[2];
            // An MFN_OUTPUT1_STATUS selection shows back in the CcuMfColorSpace3 fields, with the
            // name taken from the enable list.
            cna.SelectCcuColorSpaceItemFormat(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, 1, null);
            Assert.True(cv.CcuMfColorSpace3CurrentFormat.m_valid);
            Assert.Equal(1, cv.CcuMfColorSpace3CurrentFormat.m_value.m_num);
            Assert.Equal(cv.CcuMfColorSpace3EnableFormat.m_value[1].m_name, cv.CcuMfColorSpace3CurrentFormat.m_value.m_name);
        }

        [Fact]
        public void ReturnAspectAndLetterBoxChangeShowsBackAndTheMaxQuerySetsNothing()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            cna.SendCamselCom(2);
            CnaValue cv = cna.CnaValueArray[2];
            // リターン 2 の行の変更 (RAspect / RLetterbox の ChangeStep)
            cna.SendMatrixAspectCom(false, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN2, 4, null, false);
            cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN2, 3, null, false);
            // コンフィグの走査の照合 (バッファで): レターボックスの MAX (192) と現在値
            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            // The CM_ABS request with 192 is the MAX query and fills only the max field; the
            // current letterbox stays 3.
            Assert.True(cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN2, 192, com, true));
            // CM_REL with 0 asks for the current value without changing it.
            Assert.True(cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN2, 0, com, true));
            Assert.True(cna.SendCom(com));
            Assert.Equal(4, cv.MatrixSelectRet2Aspect.m_value);
            Assert.Equal(3, cv.MatrixSelectRet2LetterBox.m_value);
            Assert.True(cv.MatrixSelectRet2MaxLetterBox.m_valid);
            // The max letterbox reads 4 from the answer, not the 192 that was sent.
            Assert.Equal(4, cv.MatrixSelectRet2MaxLetterBox.m_value);
            // Return 1 on camera 2 and return 2 on camera 1 are untouched by these requests.
            Assert.False(cv.MatrixSelectRet1Aspect.m_valid);
            Assert.False(cna.CnaValueArray[1].MatrixSelectRet2Aspect.m_valid);
        }
    }
}
