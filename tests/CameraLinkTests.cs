/*
 * Drives connection, call, active and camera power states through the cameras started by
 * CnalibTests.StartCna and checks the per-camera CnaValue entries. Setting the process-wide
 * CNALIB_CAMERAS variable to 2 leaves camera 3 unanswered while camera 2 still answers. Each test
 * clears the variable again in a finally block so that later tests see every camera. Timed
 * behaviour, such as a call falling back, depends on DispatcherTimer ticks, which Pump lets run on
 * the test thread.
 */
using System;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Xunit;

namespace Telririx.Tests
{
    /// <summary>
    /// カメラの接続と状態: 接続・切断、コール、操作権、カメラパワー (スタンドインのカメラから)
    /// </summary>
    public class CameraLinkTests
    {
        // CnaValue のタイマー (このスレッドの Dispatcher) を ms だけ動かす
        private static void Pump(int ms)
        {
            // A nested frame keeps the dispatcher working through its queue, including CnaValue
            // timer ticks, until the one-shot timer below ends it after ms milliseconds.
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherTimer timer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(ms) };
            // The tick stops the timer so it fires only once, and clearing Continue makes
            // PushFrame return.
            timer.Tick += (sender, e) => { timer.Stop(); frame.Continue = false; };
            timer.Start();
            Dispatcher.PushFrame(frame);
        }

        [Fact]
        public void ConnectedCamerasAnswerUnselectedAndOneTakenAwayIsDisconnected()
        {
            // Three cameras are started, and none is selected before the PING.
            Cnalib cna = CnalibTests.StartCna(3);
            // MsuWindow.ScanIndicator の PING: 選択していない接続中のカメラも応答する
            Assert.True(cna.SendCcuMode00Com(true, CommandModifier.CM_REL, 0, 0, null));
            Assert.True(cna.CnaValueArray[2].Connect);
            Assert.True(cna.CnaValueArray[3].Connect);
            Assert.True(cna.SendCamselCom(3));
            Assert.True(cna.SendCallCom(true));
            Assert.True(cna.CnaValueArray[3].Call);
            cna.CnaValueArray[3].TallyR = true;   // タリーはスイッチャーから (スタンドインにはない)

            // From here on only cameras up to 2 answer; the variable is process-wide, so it is
            // cleared in finally.
            Environment.SetEnvironmentVariable("CNALIB_CAMERAS", "2");
            try
            {
                // スキャンの前処理 (カメラパワーの照合) で、無くなったカメラは切断になる
                Assert.True(cna.SendCamPwCtrlCom(true, CommandModifier.CM_REL, 0, 0, null, true));
                Assert.False(cna.CnaValueArray[3].Connect);
                // Disconnecting camera 3 also clears its Call and the TallyR set directly above.
                Assert.False(cna.CnaValueArray[3].Call);
                Assert.False(cna.CnaValueArray[3].TallyR);
                Assert.True(cna.CnaValueArray[2].Connect);
                // Selecting a camera that no longer answers fails while waiting for the reply.
                Assert.False(cna.SendCamselComAndWait(3));
            }
            finally
            {
                Environment.SetEnvironmentVariable("CNALIB_CAMERAS", null);
            }
        }

        [Fact]
        public void CameraSelectedAgainAfterItCameBackIsAChangeForTheScreens()
        {
            Cnalib cna = CnalibTests.StartCna(3);
            Assert.True(cna.SendCamselCom(3));
            // Taken while camera 3 is selected; the final assertion needs the reselected value not
            // to compare equal to it, although both hold 3.
            CnaIntValue before = cna.CameraNo;
            Environment.SetEnvironmentVariable("CNALIB_CAMERAS", "2");
            try
            {
                Assert.False(cna.SendCamselComAndWait(3));   // 無くなったカメラは選べない
            }
            finally
            {
                Environment.SetEnvironmentVariable("CNALIB_CAMERAS", null);
            }
            // 戻ったカメラの選択の応答は同じ (有効, 3): MsuWindow.OnCameraNoChanged (予約の ACTIVE を送る) が動くには値が変わる
            Assert.True(cna.SendCamselCom(3));
            Assert.Equal(3, cna.CameraNo.m_value);
            Assert.NotEqual(before, cna.CameraNo);
        }

        [Fact]
        public void SystemAnswersConnectNoCameraZero()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            Assert.True(cna.SendCcuDiagnosisReqCom(AddressModifier.ADR_BROADCAST));
            Assert.True(cna.SendCcuListRequestCom());   // システムの応答はカメラ番号 0
            // No CnaValue entry 0 becomes connected from the system's answer.
            Assert.False(cna.CnaValueArray[0].Connect);
            Assert.False(cna.CcuDiagRequestJudge());    // 接続中のカメラ 1, 2 は診断を受けた
        }

        [Fact]
        public void CallOnTheSelectedCameraLightsItsCallAndFallsBack()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            Assert.True(cna.SendCamselCom(2));
            Assert.True(cna.SendCallCom(true));   // 呼び出しボタン: 押している間 500 ms ごとに送る
            Assert.True(cna.CnaValueArray[2].Call);
            // Only the selected camera lights its call.
            Assert.False(cna.CnaValueArray[1].Call);

            // Waits 300 ms past CALL_INTERVAL_TIME with no repeat send, so Call on camera 2 has
            // fallen back.
            Pump(Cnalib.CALL_INTERVAL_TIME + 300);
            Assert.False(cna.CnaValueArray[2].Call);
        }

        [Fact]
        public void ActiveAnswersThePanelAndIrisMbActiveOfTheSelectedCamera()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            Assert.True(cna.SendCamselCom(2));
            // One active command sets both PanelActive and IrisMbActive on camera 2.
            Assert.True(cna.SendActiveCom(true));
            Assert.True(cna.CnaValueArray[2].PanelActive);
            Assert.True(cna.CnaValueArray[2].IrisMbActive);

            // With SendActiveOff set, turning iris MB active off reaches the camera and clears
            // only IrisMbActive, leaving PanelActive on.
            cna.SendActiveOff = true;
            Assert.True(cna.SendIrisMbActiveCom(false));
            Assert.False(cna.CnaValueArray[2].IrisMbActive);
            Assert.True(cna.CnaValueArray[2].PanelActive);
        }

        [Fact]
        public void CameraPowerComesFromTheCamPwCtrlAnswer()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            Assert.True(cna.SendCamselCom(2));
            // Turns the head of camera 2 off before the power check.
            Assert.True(cna.SendModeCampwOnCom(AddressModifier.NONE, CommandModifier.CM_ABS, false));
            // 制御盤設定スキャン: 選択中のカメラのパワーを照合する (ヘッドの電源が切れたカメラは CHU が無く、CCU で接続のまま)
            Assert.True(cna.SendCamPwCtrlCom(AddressModifier.NONE, CommandModifier.CM_REL, 0, 0));
            Assert.True(cna.CnaValueArray[2].CameraPower.m_valid);
            // CameraPower reads CCU_UNKNOWN while OriginCameraPower keeps CAMPW_OFF.
            Assert.Equal(CameraPowerStatus.CCU_UNKNOWN, cna.CnaValueArray[2].CameraPower.m_value);
            Assert.Equal(CameraPowerStatus.CAMPW_OFF, cna.CnaValueArray[2].OriginCameraPower.m_value);
            Assert.False(cna.CnaValueArray[2].ChuExist);
            Assert.True(cna.CnaValueArray[2].Connect);

            // カメラパワーボタン (AllOn でない): 選択中のカメラを反転する
            Assert.True(cna.SendModeCampwOnCom(false, CommandModifier.CM_REL, false, false));
            Assert.Equal(CameraPowerStatus.CAMPW_ON, cna.CnaValueArray[2].OriginCameraPower.m_value);
        }

        [Fact]
        public void CameraPowerAllPressedTwiceTurnsTheCamerasOffAndOnAgain()
        {
            Cnalib cna = CnalibTests.StartCna(3);
            Assert.True(cna.SendCamselCom(2));
            CnaValue cv = cna.CnaValueArray[2];
            // The scan gives CameraPower its first value, which the loop then reads.
            Assert.True(cna.SendCamPwCtrlCom(AddressModifier.NONE, CommandModifier.CM_REL, 0, 0));
            // モードパネルの CAMERA POWER (AllOn): CAMPW_ON と読めれば切り、読めなければ入れる
            for (int i = 0; i < 2; i++)
            {
                // On the first pass power reads CAMPW_ON, so false is sent and the cameras turn
                // off; on the second pass it no longer reads CAMPW_ON, so true is sent and they
                // turn on again.
                Assert.True(cna.SendModeCampwOnCom(true, CommandModifier.CM_ABS, cv.CameraPower.m_value != CameraPowerStatus.CAMPW_ON, false));
            }
            Assert.Equal(CameraPowerStatus.CAMPW_ON, cv.CameraPower.m_value);
            Assert.Equal(CameraPowerStatus.CAMPW_ON, cv.OriginCameraPower.m_value);
            // Camera 3 was never selected, yet AllOn turned it back on as well.
            Assert.Equal(CameraPowerStatus.CAMPW_ON, cna.CnaValueArray[3].OriginCameraPower.m_value);
        }

        [Fact]
        public void CameraWithItsHeadOffAnswersNoneOfItsChuRequests()
        {
            Cnalib cna = CnalibTests.StartCna(2);
            CnaValue cv = cna.CnaValueArray[2];
            Assert.True(cna.SendCamselCom(2));
            Assert.True(cna.SendModeCampwOnCom(AddressModifier.NONE, CommandModifier.CM_ABS, false));
            // The power check after switching the head off makes camera 2 report no CHU.
            Assert.True(cna.SendCamPwCtrlCom(AddressModifier.NONE, CommandModifier.CM_REL, 0, 0));
            // 光レベル画面とモデル名の要求: ヘッドの電源が切れたカメラは CHU の分を答えず、CCU の分は答える
            for (int on = 0; on < 2; on++)
            {
                Assert.True(cna.SendChuOpticalLevelReqCom(AddressModifier.NONE));
                Assert.True(cna.SendCcuOpticalLevelReqCom(AddressModifier.NONE));
                Assert.True(cna.SendModelNameReqCom(AddressModifier.NONE));
                // On the first pass (on = 0) the head is off, so the CHU values stay invalid; the
                // second pass follows power on, so they become valid, while the CCU values are
                // valid on both passes.
                Assert.Equal(on == 1, cv.ChuOpticalLevel.m_valid);
                Assert.Equal(on == 1, cv.ChuName.m_valid);
                Assert.True(cv.CcuOpticalLevel.m_valid);
                Assert.True(cv.CcuName.m_valid);
                // ヘッドの電源を入れると CHU も答える
                Assert.True(cna.SendModeCampwOnCom(AddressModifier.NONE, CommandModifier.CM_ABS, true));
            }
        }
    }
}
